<tr id="ctl04_TodouhukenRow"><td><strong>’·–ìŒ§</strong><ul></ul></td></tr>
