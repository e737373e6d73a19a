<tr id="ctl04_TodouhukenRow"><td><strong>ˆïéŒ§</strong><ul></ul></td></tr>
