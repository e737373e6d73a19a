<tr id="ctl04_TodouhukenRow"><td><strong>‘å•ªŒ§</strong><ul></ul></td></tr>
