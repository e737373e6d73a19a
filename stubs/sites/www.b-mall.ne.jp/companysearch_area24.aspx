<tr id="ctl04_TodouhukenRow"><td><strong>ŽOdŒ§</strong><ul></ul></td></tr>
